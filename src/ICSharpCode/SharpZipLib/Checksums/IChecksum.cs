namespace ICSharpCode.SharpZipLib.Checksums
{
	/// <summary>
	/// Running checksum fed byte by byte or from buffers; Value reflects every byte added since the
	/// last Reset.
	/// </summary>
	public interface IChecksum
	{
		/// <summary>
		/// Returns the data checksum computed so far.
		/// </summary>
		long Value
		{
			get;
		}

		/// <summary>
		/// Resets the data checksum as if no update was ever called.
		/// </summary>
		void Reset();

		/// <summary>
		/// Adds one byte to the data checksum.
		/// </summary>
		/// <param name = "value">the data value to add. The high byte of the int is ignored.</param>
		void Update(int value);

		/// <summary>
		/// updates the data checksum with the bytes taken from
		/// </summary>
		/// <param name="buffer">the buffer to read the data from</param>
		void Update(byte[] buffer);

		/// <summary>
		/// Adds the byte array to the data checksum.
		/// </summary>
		/// <param name = "buffer">the buffer which contains the data</param>
		/// <param name = "offset">the offset in the buffer where the data starts</param>
		/// <param name = "count">the number of data bytes to add.</param>
		void Update(byte[] buffer, int offset, int count);
	}
}
