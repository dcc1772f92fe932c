/*
 * Generic event arguments: the base class carries a settable payload, and the derived class adds a
 * second value that is fixed when it is constructed.
 */
using Infrastructure.Common.Extension;

namespace Infrastructure.WPF.SmartPopupControl
{
	using System.Runtime.CompilerServices;

	using Microsoft.Practices.Prism.Commands;

	using Telerik.Windows.Controls;

	public class EventArgs<TPayLoad> : global::System.EventArgs
	{
		public EventArgs(TPayLoad value)
		{
			PayLoad = value;
		}

		public TPayLoad PayLoad { get; set; }
	}

	public class EventArgs<TPayLoad, TReturnPayLoad> : EventArgs<TPayLoad>
	{
		public EventArgs(TPayLoad value, TReturnPayLoad returnPayLoad)
			: base(value)
		{
			ReturnPayLoad = returnPayLoad;
		}

		/// <summary>
		/// Only the constructor sets this, unlike the base PayLoad, which any holder of the
		/// arguments can overwrite.
		/// </summary>
		public TReturnPayLoad ReturnPayLoad { get; private set; }
	}
}
