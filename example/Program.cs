using System;
using System.IO;
using System.Linq;
using Syvotro.IO;
using Syvotro.Net;
using Syvotro.Security;

namespace Example
{
    /// <summary>
    /// Hashes, compresses and checks the file given, then shows 127.0.0.1 with its host name.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            DSISUpdater.Initialize("Example", "1.0", Environment.OSVersion.ToString());

            string fileName = args[0];

            using (FileStream stream = File.OpenRead(fileName))
            {
                Console.WriteLine("MD5:    " + HashUtils.Hash(stream));
                // Hash reads to the stream's end, so without this rewind CRC-32 would see no
                // bytes.
                stream.Position = 0;
                Console.WriteLine("CRC-32: " + HashUtils.Hash(stream, HashUtils.HashType.CRC32));
            }

            byte[] bytes = File.ReadAllBytes(fileName);
            byte[] compressed = CompressionUtils.CompressBuffer(bytes);

            Console.WriteLine("Size:   " + bytes.Length + " bytes, compressed " + compressed.Length + " bytes");
            Console.WriteLine("Round trip gives the same bytes: " + CompressionUtils.DecompressBuffer(compressed).SequenceEqual(bytes));
            Console.WriteLine("In use: " + FileUtils.FileInUse(fileName));

            System.Net.IPAddress address = System.Net.IPAddress.Loopback;

            Console.WriteLine("Host:   " + NetUtils.AddressToString(address, Dns.Lookup(address)));
        }
    }
}
