using System;
using System.Runtime.CompilerServices;
namespace Zalrotor.Scope.Applications.PWR.XYplots.Util
{
	
	/// <summary>Contains conversion support elements such as classes, interfaces and static methods.</summary>
	public class SupportClass
	{
		/// <summary>Writes the exception stack trace to the received stream</summary>
		/// <param name="throwable">Exception to obtain information from</param>
		/// <param name="stream">Output sream used to write to</param>
		public static void  WriteStackTrace(System.Exception throwable, System.IO.TextWriter stream)
		{
			// Only the stack trace is written, not the message. The flush makes the output appear
			// right away.
			stream.Write(throwable.StackTrace);
			stream.Flush();
		}
		
		/// <summary>Performs stack push operations</summary>
		/// <param name="stack">Stack where the element is pushed</param>
		/// <param name="element">Element to push into the stack</param>
		/// <returns>The element pushed into the stack</returns>
		public static System.Object StackPush(System.Collections.Stack stack, System.Object element)
		{
			// Returns the element that was pushed, not the stack, so the call can be used inside
			// an expression.
			stack.Push(element);
			return element;
		}
		
		/// <summary>Converts an array of sbytes to an array of bytes</summary>
		/// <param name="sbyteArray">The array of sbytes to be converted</param>
		/// <returns>The new array of bytes</returns>
		public static byte[] ToByteArray(sbyte[] sbyteArray)
		{
			byte[] byteArray = new byte[sbyteArray.Length];
			for (int index = 0; index < sbyteArray.Length; index++)
				byteArray[index] = (byte) sbyteArray[index];
			return byteArray;
		}
		
		/// <summary>Converts a string to an array of bytes</summary>
		/// <param name="sourceString">The string to be converted</param>
		/// <returns>The new array of bytes</returns>
		public static byte[] ToByteArray(System.String sourceString)
		{
			byte[] byteArray = new byte[sourceString.Length];
			for (int index = 0; index < sourceString.Length; index++)
				byteArray[index] = (byte) sourceString[index];
			return byteArray;
		}
		
		/// <summary>Converts an array of bytes to an array of sbytes</summary>
		/// <param name="byteArray">The array of bytes to be converted</param>
		/// <returns>The new array of sbytes</returns>
		public static sbyte[] ToSByteArray(byte[] byteArray)
		{
			sbyte[] sbyteArray = new sbyte[byteArray.Length];
			for (int index = 0; index < byteArray.Length; index++)
				sbyteArray[index] = (sbyte) byteArray[index];
			return sbyteArray;
		}
		
		/// <summary>This method replaces the <c>Put</c> method in <c>Hashtable</c> objects</summary>
		/// <param name="hashTable">The Hashtable object</param>
		/// <param name="key">The key of the element to put in the Hashtable</param>
		/// <param name="newValue">The value of the element to put in the Hashtable </param>
		/// <returns>The old value</returns>
		public static System.Object PutElement(System.Collections.Hashtable hashTable, System.Object key, System.Object newValue)
		{
			// A missing key returns null, so the caller cannot tell an absent key from one stored
			// with a null value.
			System.Object element = hashTable[key];
			hashTable[key] = newValue;
			return element;
		}
    }
}
