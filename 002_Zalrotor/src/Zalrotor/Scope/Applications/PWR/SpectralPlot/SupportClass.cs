using System;

namespace Zalrotor.Scope.Applications.PWR.SpectralPlot
{
	/// <summary> Support helpers for stack handling and stack trace output</summary>
	public class SupportClass
	{
		/// <summary> Pushes an element onto the stack and returns it</summary>
		public static System.Object StackPush(System.Collections.Stack stack, System.Object element)
		{
			// This returns the pushed element so a call can be used as an expression.
			stack.Push(element);
			return element;
		}

		/// <summary> Writes the stack trace of the exception to the given stream</summary>
		public static void  WriteStackTrace(System.Exception throwable, System.IO.TextWriter stream)
		{
			// Only the stack trace is written, not the message. The stream is flushed so the text
			// appears before any later output.
			stream.Write(throwable.StackTrace);
			stream.Flush();
		}

		public SupportClass()
		{
		}
	}
}
