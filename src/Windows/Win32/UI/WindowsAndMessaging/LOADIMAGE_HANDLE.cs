namespace Windows.Win32.UI.WindowsAndMessaging
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The summary of partially imported struct from CsWin32
    /// </summary>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.2.229-beta+f8b5498ab6")]
    [SuppressMessage("Style", "IDE0008:Use explicit type", Justification = "Generated")]
    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated")]
    [SuppressMessage("Performance", "CA1815:Override equals and operator equals on value types", Justification = "Generated")]
    [SuppressMessage("Critical Code Smell", "S3260:Non-derived \"private\" classes and records should be \"sealed\"", Justification = "Generated")]
    [SuppressMessage("Style", "SA1307:Accessible fields should begin with upper-case letter", Justification = "Generated")]
    [SuppressMessage("Style", "SA1649:File name should match first type name", Justification = "Generated")]
    [DebuggerDisplay("{" + nameof(Value) + "}")]
    internal readonly struct LOADIMAGE_HANDLE : System.IEquatable<LOADIMAGE_HANDLE>
    {
       internal readonly nint Value;

        internal LOADIMAGE_HANDLE(nint value)
        {
            Value = value;
        }

        public static implicit operator nint(LOADIMAGE_HANDLE value) => value.Value;

        public static explicit operator LOADIMAGE_HANDLE(nint value) => new LOADIMAGE_HANDLE(value);

        public static bool operator ==(LOADIMAGE_HANDLE left, LOADIMAGE_HANDLE right) => left.Value == right.Value;

        public static bool operator !=(LOADIMAGE_HANDLE left, LOADIMAGE_HANDLE right) => !(left == right);

        /// <inheritdoc />
        public bool Equals(LOADIMAGE_HANDLE other) => Value == other.Value;

        /// <inheritdoc />
        public override bool Equals(object? obj) => obj is LOADIMAGE_HANDLE other && Equals(other);

        /// <inheritdoc />
        public override int GetHashCode() => Value.GetHashCode();
    }
}
