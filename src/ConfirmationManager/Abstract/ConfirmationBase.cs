/*
 * Declares an abstract base class that has no members of its own.
 */
using ConfirmationManager.Generic;
using ExtensionLibrary.AttributeExtensions;
using System.Diagnostics.CodeAnalysis;

namespace ConfirmationManager.Abstract
{
    public abstract class ConfirmationBase
    {

    }
}
