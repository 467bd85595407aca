/*
 * Declares the public IncrementType enumeration, with two members, in the Fluent namespace.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Keyboard = System.Windows.Input.Keyboard;

namespace Fluent {
	///<summary>
	/// Represents the kind of incrementing action
	///</summary>
	public enum IncrementType {
		/// <summary>
		/// Add comes first, so its underlying value is 0, and it is the default value of any
		/// unassigned IncrementType.
		/// </summary>
		Add,
		/// <summary>
		/// Multiply has underlying value 1.
		/// </summary>
		Multiply
	}
}
