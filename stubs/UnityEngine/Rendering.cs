// Stand-in for the Unity engine's meshes, renderers, cameras and textures (not the engine). The
// renderer is not rebuilt: a camera draws nothing, so a render texture keeps its cleared pixels.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public int vertexCount { get { return vertices.Length; } }

        public void Clear()
        {
            vertices = new Vector3[0];
            triangles = new int[0];
            uv = new Vector2[0];
            colors = new Color[0];
        }

        // Normals and bounds serve only the renderer, which is not rebuilt.
        public void RecalculateNormals()
        {
        }

        public void RecalculateBounds()
        {
        }

        internal Mesh Copy()
        {
            return new Mesh { name = name, vertices = (Vector3[])vertices.Clone(), triangles = (int[])triangles.Clone(), uv = (Vector2[])uv.Clone(), colors = (Color[])colors.Clone() };
        }
    }

    public class MeshFilter : Component
    {
        Mesh meshValue;

        public Mesh mesh { get { return meshValue ?? (meshValue = new Mesh()); } set { meshValue = value; } }

        internal override Component CloneFor(GameObject owner)
        {
            MeshFilter copy = (MeshFilter)base.CloneFor(owner);
            copy.meshValue = meshValue?.Copy();
            return copy;
        }
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Canvas : Behaviour
    {
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture { get; set; }

        public void Render()
        {
        }
    }

    public enum TextureFormat
    {
        ARGB32,
        RGBA32
    }

    public class RenderTexture : Object
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            pixels = new byte[width * height * 4];
        }

        public static RenderTexture active { get; set; }
        public int width { get; }
        public int height { get; }
        public int depth { get; set; }
        public int antiAliasing { get; set; }
        internal byte[] pixels { get; }
    }

    public class Texture2D : Object
    {
        readonly int width;
        readonly int height;
        readonly byte[] pixels;

        /// <summary>
        /// The format and mipChain arguments are ignored, and each pixel always takes four bytes,
        /// unlike Unity, which lays the texture out in the format it is given.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        /// <summary>
        /// Copies the rectangle of the active render texture to (destX, destY), clipped to both.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            // With no active render texture, this stub fails on a null reference, unlike Unity,
            // which then reads from the screen.
            RenderTexture from = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    int sx = (int)source.x + x, sy = (int)source.y + y, dx = destX + x, dy = destY + y;
                    if (sx < from.width && sy < from.height && dx < width && dy < height)
                    {
                        Array.Copy(from.pixels, (sy * from.width + sx) * 4, pixels, (dy * width + dx) * 4, 4);
                    }
                }
            }
        }

        /// <summary>
        /// Pixels exist only in the managed array, so there is nothing to upload, unlike Unity,
        /// where Apply sends the pixel changes to the GPU.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>
        /// An 8-bit RGBA PNG; Unity's rows run bottom-up, a PNG's top-down.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                for (int y = height - 1; y >= 0; y--)
                {
                    zlib.WriteByte(0);
                    zlib.Write(pixels, y * width * 4, width * 4);
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            byte[] header = new byte[13];
            BigEndian(header, 0, width);
            BigEndian(header, 4, height);
            header[8] = 8;
            header[9] = 6;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] chunk = new byte[data.Length + 12];
            BigEndian(chunk, 0, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
            data.CopyTo(chunk, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < data.Length + 8; i++)
            {
                crc ^= chunk[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            BigEndian(chunk, data.Length + 8, (int)~crc);
            png.Write(chunk);
        }

        static void BigEndian(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }
    }
}
