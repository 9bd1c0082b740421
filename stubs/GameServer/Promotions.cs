// Stand-in for the game's web services, continued: the reward scripts (a promotion of another game, whose
// reward gold a device gets once after installing it) and the frames of the sequences the game downloads.
// The pictures are blank PNGs made here.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GameServer
{
    public partial class WebServices
    {
        /// <summary>The promoted game's version, its reward gold, and every how many starts (from which start) its panel shows.</summary>
        public const int PromotedVersion = 2, PromotionGold = 500, PromotionRepeat = 3, PromotionFirstShow = 1;

        /// <summary>The frames Seq0.jpg, Seq1.jpg, ... that each sequence folder holds; frame n is 16 + n pixels wide.</summary>
        public const int SequenceFrames = 3;

        /// <summary>By device id: the promoted game's version installed there, and the version whose reward it received.</summary>
        readonly Dictionary<string, int> installedVersion = new Dictionary<string, int>(), receivedVersion = new Dictionary<string, int>();

        void PromotionScripts()
        {
            scripts["GetRewardInfos.php"] = r => string.Join("@", Url + "/Promotion.png", PromotedVersion,
                "https://play.google.com/store/apps/details?id=com.example.promotedgame", "false", PromotionGold, PromotionRepeat, PromotionFirstShow) + "@";
            scripts["InsertRewards.php"] = r => Keep(installedVersion, r["DeviceID"], r["Version"]);
            scripts["CheckRewardVersion.php"] = r => installedVersion.GetValueOrDefault(r["DeviceID"]).ToString();
            scripts["InsertRecievedRewards.php"] = r => Keep(receivedVersion, r["DeviceID"], r["RecievedReward"]);
            scripts["CheckRewardRecieved.php"] = r => receivedVersion.GetValueOrDefault(r["DeviceID"]).ToString();
            scripts["Promotion.png"] = r => Png(64, 32);
            for (int n = 0; n < SequenceFrames; n++)
            {
                string frame = Png(16 + n, 16);
                scripts["Seq" + n + ".jpg"] = r => frame;
            }
        }

        static string Keep(Dictionary<string, int> versions, string device, string version)
        {
            versions[device] = int.Parse(version);
            return "";
        }

        /// <summary>A blank (black) PNG picture of the size given, a byte a character.</summary>
        static string Png(int width, int height)
        {
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
            byte[] header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8; // 8 bits a channel, RGB
            header[9] = 2;
            Chunk(png, "IHDR", header);
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true)) z.Write(new byte[height * (1 + width * 3)]);
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return Encoding.Latin1.GetString(png.ToArray());
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] chunk = new byte[data.Length + 12];
            BinaryPrimitives.WriteInt32BigEndian(chunk, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
            data.CopyTo(chunk, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < chunk.Length - 4; i++)
            {
                crc ^= chunk[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(chunk.Length - 4), ~crc);
            png.Write(chunk);
        }
    }
}
