/*
 * Compresses byte arrays into raw Deflate data and expands such data back, so Decomp takes the
 * output of Comp.
 */
using System.IO;
using System.IO.Compression;

namespace SchoolContact
{
    class Compressor
    {
        public byte[] Comp(byte[] data)
        {
            MemoryStream ms = new MemoryStream();

            // Passing true leaves ms open, because ds must be disposed first to flush its final
            // block before ms.ToArray reads the complete result.
            DeflateStream ds = new DeflateStream(ms, CompressionMode.Compress, true);
            ds.Write(data, 0, data.Length);
            ds.Dispose();

            byte[] data_comp = ms.ToArray();
            ms.Dispose();

            return data_comp;
        }

        public byte[] Decomp(byte[] data)
        {
            byte[] buff = new byte[1024];
            MemoryStream ms = new MemoryStream(data);

            MemoryStream ms_decomp = new MemoryStream();

            DeflateStream ds = new DeflateStream(ms, CompressionMode.Decompress);

            while (true)
            {
                int size = ds.Read(buff, 0, buff.Length);
                // A zero-length read marks the end of the decompressed data; shorter reads are
                // copied only up to size.
                if (size == 0) break;
                ms_decomp.Write(buff, 0, size);
            }

            ds.Close();

            byte[] data_decomp = ms_decomp.ToArray();
            ms.Dispose();
            ms_decomp.Dispose();
            return data_decomp;
        }
    }
}
