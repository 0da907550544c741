using System;
using System.Runtime.InteropServices;
using ManagedZLib;
using System.IO;

namespace GALBEVIK.Communication.Channel.Utilities
{
	/// <summary>
	/// Provides methods needed to perform data compression/decompression
	/// on the Monicap II application.
	/// </summary>
	public class Monicap2CompressionProvider
	{
		/// <summary>
		/// Indicates the type of decompression algorithm LZO algorithm to use when decompressing.
		/// </summary>
		public enum LZOCompressionType
		{
			LZO1F = 1,
			LZO1X = 2
		}

		/// <summary>
		/// LZO return values.
		/// </summary>
		private enum LZOReturn
		{
			LZO_E_OK = 0,
			LZO_E_ERROR = -1,
			LZO_E_OUT_OF_MEMORY = -2,
			LZO_E_NOT_COMPRESSIBLE = -3,
			LZO_E_INPUT_OVERRUN = -4,
			LZO_E_OUTPUT_OVERRUN = -5,
			LZO_E_LOOKBEHIND_OVERRUN = -6,
			LZO_E_EOF_NOT_FOUND = -7,
			LZO_E_INPUT_NOT_CONSUMED = -8,
			LZO_E_NOT_YET_IMPLEMENTED = -9
		}

		#region Methods
		/// <summary>
		/// Function that is prepared to read LZO1F decompression
		/// programmed in asm.
		/// </summary>
		/// <param name="input">byte[]</param>
		/// <param name="srcLen">int</param>
		/// <param name="output">Pointer to the destination buffer</param>
		/// <param name="outputlen">Pointer to the size of the decompressed data</param>
		/// <param name="temp">IntPtr.Zero</param>
		/// <returns>Returns LZO_E_OK if success.</returns>
		[DllImport("lzo2.dll", EntryPoint = "_lzo1f_decompress_asm_fast")]
		private static extern int _lzo1f_decompress_asm_fast(
			byte[] input,
			long srcLen,	// lzo_uint: 64-bit on 64-bit Linux (liblzo2)
			[In, Out] System.IntPtr output,	//Pointer to the destination buffer
			[In, Out] System.IntPtr outputlen,	//Pointer to the Size of the decompressed data
			[In, Out] System.IntPtr temp);	//IntPtr.Zero
		
		/// <summary>
		/// Function that is prepared to read LZO1F decompression
		/// programmed in asm.
		/// </summary>
		/// <param name="input">byte[]</param>
		/// <param name="srcLen">int</param>
		/// <param name="output">Pointer to the destination buffer</param>
		/// <param name="outputlen">Pointer to the size of the decompressed data</param>
		/// <param name="temp">IntPtr.Zero</param>
		/// <returns>Returns LZO_E_OK if success.</returns>
		[DllImport("lzo2.dll", EntryPoint = "_lzo1f_decompress_asm_fast_safe")]
		private static extern int _lzo1f_decompress_asm_fast_safe(
			byte[] input,
			long srcLen,	// lzo_uint: 64-bit on 64-bit Linux (liblzo2)
			[In, Out] System.IntPtr output,	//Pointer to the destination buffer
			[In, Out] System.IntPtr outputlen,	//Pointer to the Size of the decompressed data
			[In, Out] System.IntPtr temp);	//IntPtr.Zero
		

		/// <summary>
		/// Function that is prepared to read LZO1X decompression
		/// programmed in asm.
		/// </summary>
		/// <param name="input">byte[]</param>
		/// <param name="srcLen">int</param>
		/// <param name="output">Pointer to the destination buffer</param>
		/// <param name="outputlen">Pointer to the size of the decompressed data</param>
		/// <param name="temp">IntPtr.Zero</param>
		/// <returns>Returns LZO_E_OK if success.</returns>
		[DllImport("lzo2.dll", EntryPoint = "_lzo1x_decompress_asm_safe")]
		private static extern int _lzo1x_decompress_asm_safe(
			byte[] input,
			long srcLen,	// lzo_uint: 64-bit on 64-bit Linux (liblzo2)
			[In, Out] System.IntPtr output,	//Pointer to the destination buffer
			[In, Out] System.IntPtr outputlen,	//Pointer to the Size of the decompressed data
			[In, Out] System.IntPtr temp);	//IntPtr.Zero

		/// <summary>
		/// Performs LZO decompressions.
		/// </summary>
		/// <param name="inputBuffer">The compressed byte data.</param>
		/// <param name="length">The length to uncompress.</param>
		/// <param name="compressionType">The compression algoritm to apply.</param>
		/// <returns>The uncompressed byte[].</returns>
		public static byte[] LZODecompress(byte[] inputBuffer, int index, int length, LZOCompressionType compressionType)
		{
			try
			{
				int iInitialDecompressSize = 1024;

				if (inputBuffer == null || inputBuffer.Length <= 0)
				{
					return null;
				}

				//copy the data to a new buffer, so that the decompress uses that buffer instead
				//of the original one. The orignal one could be a huge buffer (however big isin't
				//real its size), and this way we obtain better performance, because the decompress
				//won't have to scan a huge buffer sequentially.
				byte[] inputBufferCopy = new byte[length]; //input buffer length is irrelevant here
				Array.Copy(inputBuffer, index, inputBufferCopy, 0, length);

				IntPtr lzodecompressedbytes = Marshal.AllocHGlobal(8);	//lzo_uint, 8 bytes on 64-bit Linux
				Marshal.WriteInt64(lzodecompressedbytes, iInitialDecompressSize);

				IntPtr decompressout = Marshal.AllocHGlobal(iInitialDecompressSize);	//output buffer

				try
				{
					LZOReturn retVal = LZOReturn.LZO_E_OK;
					while (true)
					{
						if (compressionType == LZOCompressionType.LZO1F)
						{
							retVal = (LZOReturn)_lzo1f_decompress_asm_fast_safe(inputBufferCopy, inputBufferCopy.Length, decompressout, lzodecompressedbytes, IntPtr.Zero);
						}
						else if (compressionType == LZOCompressionType.LZO1X)
						{
							retVal = (LZOReturn)_lzo1x_decompress_asm_safe(inputBufferCopy, inputBufferCopy.Length, decompressout, lzodecompressedbytes, IntPtr.Zero);
						}
						else
						{
							return null;
						}

						if (retVal == LZOReturn.LZO_E_OK)
						{
							break;
						}
						else if (retVal == LZOReturn.LZO_E_OUTPUT_OVERRUN)
						{
							//not enough space in the output buffer, increasing it and try again
							if (iInitialDecompressSize >= 10240000) // 10MB max
							{
								return null;
							}
							else
							{
								Marshal.FreeHGlobal(decompressout);
								iInitialDecompressSize = iInitialDecompressSize * 10;

								Marshal.WriteInt64(lzodecompressedbytes, iInitialDecompressSize);
								decompressout = Marshal.AllocHGlobal(iInitialDecompressSize);
							}
						}
						else
						{
							return null;
						}
					}

					//returns the buffer read
					int lzoDecompressedBytes = (int)Marshal.ReadInt64(lzodecompressedbytes);
					byte[] outBuf = new byte[lzoDecompressedBytes];
					for (int i = 0; i < lzoDecompressedBytes; i++)
					{
						outBuf.SetValue(Marshal.ReadByte(decompressout, i), i);
					}

					return outBuf;
				}
				finally
				{
					Marshal.FreeHGlobal(lzodecompressedbytes);
					Marshal.FreeHGlobal(decompressout);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Decompresses a buffer using ZLib algorithm.
		/// </summary>
		/// <param name="inputBuffer">The buffer to decompress</param>
		/// <param name="length">The length of the data to decompress.</param>
		/// <returns>The decompressed buffer, or null if not decompressed.</returns>
		public static byte[] ZLibDecompress(byte[] inputBuffer, int index, int length)
		{
			try
			{	
				if (inputBuffer == null || inputBuffer.Length <= 0)
				{
					return null;
				}

				using (MemoryStream uncompressed = new MemoryStream(inputBuffer, index, length))
				{
					using (MemoryStream output = new MemoryStream())
					{

						using (Decompress gzip = new Decompress(uncompressed))
						{
							int read;
							byte[] decompressed = new byte[1024];

							while ((read = ((BinaryReader)gzip).Read(decompressed, 0, decompressed.Length)) > 0)
							{
								output.Write(decompressed, 0, read);
							}
						}

						byte[] outBuffer = output.ToArray();
						return outBuffer;
					}
				}
			}
			catch (Exception)
			{
				return null;
			}
		}
		#endregion
	}
}
