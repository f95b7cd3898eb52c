/*
 * Exception signalling that no ScribbleLive configuration exists. The live page service throws it
 * on a 404, and the helper throws it when an article has no configuration component.
 */
using System;
using System.Runtime.Serialization;

namespace EVVEVAN.AcCommonUI.Exceptions
{
	/// <summary>
	/// No Scribblelive configuration
	/// </summary>
	public class NoScribbleConfigurationException : Exception
	{
		public NoScribbleConfigurationException()
		{
		}

		public NoScribbleConfigurationException(string message)
			: base(message)
		{
		}

		public NoScribbleConfigurationException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected NoScribbleConfigurationException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}
	}
}
