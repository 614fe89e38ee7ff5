/*
 * Send invokes the given delegate once and returns its result unchanged; Answer has an empty body.
 */
using System;

namespace ConfirmationManager.Services
{
    public class ConfirmationService
    {
        public ConfirmationService()
        {

        }

        public R Send<R>(Func<R> send)
        {
            return send();
        }

        public void Answer(string answer)
        {

        }
    }
}
