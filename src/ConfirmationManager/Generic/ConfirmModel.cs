/*
 * Declares a generic class over TModel that has no members.
 */
using System.Diagnostics.CodeAnalysis;

namespace ConfirmationManager.Generic
{
    public class ConfirmModel<TModel>
    {
    }
}
