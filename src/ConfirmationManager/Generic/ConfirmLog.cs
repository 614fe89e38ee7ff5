/*
 * Holds an integer Id and two settable DateTime values, IslemTarihi and SonGecerlilik.
 */
using System;

namespace ConfirmationManager.Generic
{
    public class ConfirmLog
    {
        public int Id { get; set; }

        public DateTime IslemTarihi { get; set; }

        public DateTime SonGecerlilik { get; set; }
    }
}
