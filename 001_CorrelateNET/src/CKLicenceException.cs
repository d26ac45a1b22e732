using System;
using System.Runtime.Serialization;

namespace Correlate.NET
{
	/// <summary>
	/// An exception thrown when there's an issue with licencing Correlate.NET
	/// </summary>
	public class CKLicenceException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Correlate.NET.CKLicenceException"/> class.
		/// </summary>
		public CKLicenceException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Correlate.NET.CKLicenceException"/> class.
		/// </summary>
		/// <param name="message">Message.</param>
		public CKLicenceException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Correlate.NET.CKLicenceException"/> class.
		/// </summary>
		/// <param name="message">Message.</param>
		/// <param name="innerException">Inner exception.</param>
		public CKLicenceException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Correlate.NET.CKLicenceException"/> class.
		/// </summary>
		/// <param name="info">Info.</param>
		/// <param name="context">Context.</param>
		public CKLicenceException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
