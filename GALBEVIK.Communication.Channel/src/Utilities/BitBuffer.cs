using System;

namespace GALBEVIK.Communication.Channel.Utilities
{
    /// <summary>
    /// Implements a bit buffer.
    /// WARNING: this class assumes that the bits are all stored
    /// from left to right. Ex: convinience would be that value 15 would be stored
    /// as follows: 11110000 (and then bits 00001111 would be regions parts
    /// to build the first 'x' bits.
    /// </summary>
    public class BitBuffer
    {
        /// <summary>
        /// The underlaying array.
        /// </summary>
        private System.Collections.BitArray bitArray;

        /// <summary>
        /// When the buffer is full, this is the size
        /// it is increased.
        /// </summary>
        private int increaseBufferSize;

        /// <summary>
        /// The current "cursor" position to start
        /// adding new bits.
        /// </summary>
        private int position;

        /// <summary>
        /// Constructs the bit buffer.
        /// </summary>
        /// <param name="capacity">The initial capacity of the buffer (bits).</param>
        /// <param name="increaseBufferSize">When the buffer is full, this is the size
        /// it is increased.</param>
        public BitBuffer(int capacity, int increaseBufferSize)
        {
            this.increaseBufferSize = increaseBufferSize;
            this.bitArray = new System.Collections.BitArray(capacity, false);
        }//ctor

        /// <summary>
        /// Obtains or adjusts the buffer write position (cursor).
        /// </summary>
        public int Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }

        /// <summary>
        /// Increases buffer size by the ammount specified by the variable
        /// "increaseBufferSize".
        /// </summary>
        private void EnlargeArray()
        {
            System.Collections.BitArray increasedBitArray = new System.Collections.BitArray(this.bitArray.Length + this.increaseBufferSize, false);
            for (int i = 0; i < this.bitArray.Length; ++i)
            {
                increasedBitArray.Set(i, this.bitArray[i]);
            }
            this.bitArray = null;
            this.bitArray = increasedBitArray;
        }

        /// <summary>
        /// Writes a boolean value.
        /// </summary>
        /// <param name="value">Value to write as a bool value.</param>
        public void Write(bool value)
        {
            while (position + 1 > bitArray.Length)
                this.EnlargeArray();

            bitArray.Set(position, value);
            ++position;
        }

        /// <summary>
        /// Writes a byte value.
        /// </summary>
        /// <param name="value">Value to add.</param>
        /// <param name="length">The number of bits to write.</param>
        public void Write(uint value, int length)
        {
            while (position + length > bitArray.Length)
                this.EnlargeArray();

            value <<= 32 - length;
            for (int i = 0; i < length; ++i)
            {
                bitArray.Set(position, (value & 0x80000000) == 0x80000000);
                ++position;
                value <<= 1;
            }
        }//ucWrite

        /// <summary>
        /// Writes a buffer.
        /// </summary>
        /// <param name="buffer">The buffer to write.</param>
        public void Write(byte[] buffer)
        {
            while (this.position + buffer.Length * 8 > this.bitArray.Length)
                this.EnlargeArray();

            for (int i = 0; i < buffer.Length; ++i)
            {
                byte value = buffer[i];
                for (int j = 0; j < 8; ++j)
                {
                    bitArray.Set(position, (value & 0x80) == 0x80);
                    ++position;
                    value <<= 1;
                }
            }
        }//Write

        /// <summary>
        /// Returns the byte[] representing the bit buffer.
        /// </summary>
        /// <returns>The byte[] representing the bit buffer.</returns>
        public byte[] GetBuffer()
        {
            int length = this.position / 8;
            if (this.position % 8 != 0)
                ++length;
            byte[] buffer = new byte[length];
            for (int i = 0; i < buffer.Length; ++i)
            {
                byte b = System.Convert.ToByte(bitArray[i * 8]);
                for (int j = 1; j < 8; ++j)
                {
                    b <<= 1;
                    int pos = i * 8 + j;
                    if (pos < this.position)
                        b += System.Convert.ToByte(bitArray[pos]);
                }
                buffer[i] = b;
            }
            return buffer;
        }//GetBuffe

        /// <summary>
        /// Returns underlaying BitArray buffer.
        /// </summary>
        /// <returns>The underlaying BitArray buffer.</returns>
        public System.Collections.BitArray GetBitBuffer()
        {
            return this.bitArray;
        }//ucGetBitBuffer
    }
}
