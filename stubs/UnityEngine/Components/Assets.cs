// Stand-in for Unity's asset types: AudioClip, TextAsset, Font, Material, Mesh, Texture, Texture2D,
// RenderTexture and Sprite. They hold a name and their data; the asset-bundle loader makes them.
// Nothing is rendered: ReadPixels and the encoders give blank pictures of the texture's size.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    public sealed class AudioClip : Object
    {
        /// <summary>A clip of the given length in seconds, as an asset bundle holds it.</summary>
        internal AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        /// <summary>A clip of lengthSamples / frequency seconds, as a scene holds it (nothing is heard).</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip(name, lengthSamples / (float)frequency);
        }

        public float length { get; private set; }
    }

    public class TextAsset : Object
    {
        /// <summary>A text asset, as an asset bundle holds it.</summary>
        internal TextAsset(string name, string text)
        {
            this.name = name;
            this.text = text;
        }

        public string text { get; private set; }
    }

    public sealed class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public class Material : Object
    {
        internal Renderer instanceOf;

        /// <summary>A material, as a scene or an asset bundle holds it: a name and a colour.</summary>
        public Material(string name) { this.name = name; }

        public Color color { get; set; } = Color.white;
    }

    public sealed class Mesh : Object
    {
        public Bounds bounds { get; set; }
    }

    public class Texture : Object
    {
        internal int widthValue, heightValue;
        public int width { get { return widthValue; } }
        public int height { get { return heightValue; } }
    }

    public sealed class Texture2D : Texture
    {
        readonly TextureFormat format;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            widthValue = width;
            heightValue = height;
            this.format = format;
        }

        /// <summary>Reads the active render texture or the screen; nothing is rendered, so the pixels stay blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            if (destX < 0 || destY < 0 || destX + source.width > width || destY + source.height > height)
                Debug.LogError("Trying to read pixels out of bounds");
        }

        public byte[] EncodeToPNG() { return BlankPicture.Png(width, height, format == TextureFormat.RGB24 ? 3 : 4); }
        public byte[] EncodeToJPG() { return BlankPicture.Jpeg(width, height); }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            widthValue = width;
            heightValue = height;
        }

        public static RenderTexture active { get; set; }
    }

    public sealed class Sprite : Object
    {
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (texture == null) throw new ArgumentNullException("texture");
            if (rect.x < 0f || rect.y < 0f || rect.xMax > texture.width || rect.yMax > texture.height)
            {
                Debug.LogError("Could not create sprite (" + rect.x + ", " + rect.y + ", " + rect.width + ", " + rect.height
                    + ") from a " + texture.width + "x" + texture.height + " texture.");
                return null;
            }
            return new Sprite { rect = rect };
        }
    }

    /// <summary>Blank pictures: a black PNG and a grey baseline JPEG of a given size.</summary>
    static class BlankPicture
    {
        public static byte[] Png(int width, int height, int channels)
        {
            width = Math.Max(1, width);
            height = Math.Max(1, height);
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                var row = new byte[1 + width * channels]; // filter byte 0, then black pixels
                for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new MemoryStream();
            WriteBigEndian(header, width);
            WriteBigEndian(header, height);
            header.Write(new byte[] { 8, (byte)(channels == 3 ? 2 : 6), 0, 0, 0 }, 0, 5);
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            WriteBigEndian(s, data.Length);
            byte[] body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
            Array.Copy(data, 0, body, 4, data.Length);
            s.Write(body, 0, body.Length);
            WriteBigEndian(s, (int)Crc32(body));
        }

        static void WriteBigEndian(Stream s, int v)
        {
            s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v);
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }

        /// <summary>A one-component JPEG whose every 8x8 block is flat grey: the DC and AC Huffman
        /// tables hold one one-bit code each (difference 0, end of block), so a block is two 0 bits.</summary>
        public static byte[] Jpeg(int width, int height)
        {
            width = Math.Max(1, width);
            height = Math.Max(1, height);
            var s = new MemoryStream();
            s.Write(new byte[] { 0xFF, 0xD8 }, 0, 2);
            s.Write(new byte[] { 0xFF, 0xDB, 0x00, 0x43, 0x00 }, 0, 5);
            for (int i = 0; i < 64; i++) s.WriteByte(1);
            s.Write(new byte[] { 0xFF, 0xC0, 0x00, 0x0B, 0x08, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width,
                0x01, 0x01, 0x11, 0x00 }, 0, 13);
            foreach (byte tableClass in new byte[] { 0x00, 0x10 })
            {
                s.Write(new byte[] { 0xFF, 0xC4, 0x00, 0x14, tableClass, 1 }, 0, 6);
                s.Write(new byte[15], 0, 15);
                s.WriteByte(0x00);
            }
            s.Write(new byte[] { 0xFF, 0xDA, 0x00, 0x08, 0x01, 0x01, 0x00, 0x00, 0x3F, 0x00 }, 0, 10);
            long bits = 2L * ((width + 7) / 8) * ((height + 7) / 8);
            s.Write(new byte[bits / 8], 0, (int)(bits / 8));
            if (bits % 8 != 0) s.WriteByte((byte)(0xFF >> (int)(bits % 8))); // padded with 1 bits
            s.Write(new byte[] { 0xFF, 0xD9 }, 0, 2);
            return s.ToArray();
        }
    }
}
