// Stands in for Unity's textures, sprites and tilemaps, so the game's scripts run without Unity.
// It is not Unity and draws nothing: it keeps the pixels and colours that the game sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureWrapMode
    {
        Repeat,
        Clamp
    }

    public class Texture : Object
    {
        public TextureWrapMode wrapMode;
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        public Color GetPixel(int x, int y) => pixels[y * width + x];

        /// <summary>
        /// Unity's Apply uploads the set pixels to the GPU; here it does nothing.
        /// </summary>
        public void Apply()
        {
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// Rect and pivot are ignored, while Unity uses them to cut the sprite out of the texture.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : Object
    {
    }

    public class Tile : TileBase
    {
    }

    public struct BoundsInt
    {
        public Vector3Int position, size;

        public IEnumerable<Vector3Int> allPositionsWithin
        {
            get
            {
                for (int z = position.z; z < position.z + size.z; z++)
                {
                    for (int y = position.y; y < position.y + size.y; y++)
                    {
                        for (int x = position.x; x < position.x + size.x; x++)
                        {
                            yield return new Vector3Int(x, y, z);
                        }
                    }
                }
            }
        }
    }

    /// <summary>Cells of size 1 from the world origin; each tile keeps a colour, white at first.</summary>
    public class Tilemap : Behaviour
    {
        readonly Dictionary<Vector3Int, Color> tiles = new Dictionary<Vector3Int, Color>();

        public Vector3 cellSize => new Vector3(1, 1, 0);

        public void SetTile(Vector3Int cell, TileBase tile)
        {
            tiles.Remove(cell);
            if (tile != null)
            {
                tiles[cell] = Color.white;
            }
        }

        public bool HasTile(Vector3Int cell) => tiles.ContainsKey(cell);
        public Color GetColor(Vector3Int cell) => tiles.TryGetValue(cell, out Color color) ? color : Color.white;

        /// <summary>
        /// Unity ignores this on a plain Tile, whose flags lock its colour by default; this stub
        /// always recolours a placed tile.
        /// </summary>
        public void SetColor(Vector3Int cell, Color color)
        {
            if (tiles.ContainsKey(cell))
            {
                tiles[cell] = color;
            }
        }

        /// <summary>The smallest box holding every tile.</summary>
        public BoundsInt cellBounds
        {
            get
            {
                // Recomputed on every read, so it shrinks when tiles go, unlike Unity, which keeps
                // the old bounds until CompressBounds.
                if (tiles.Count == 0)
                {
                    return new BoundsInt();
                }
                Vector3Int min = new Vector3Int(int.MaxValue, int.MaxValue, int.MaxValue);
                Vector3Int max = new Vector3Int(int.MinValue, int.MinValue, int.MinValue);
                foreach (Vector3Int cell in tiles.Keys)
                {
                    min = new Vector3Int(System.Math.Min(min.x, cell.x), System.Math.Min(min.y, cell.y), System.Math.Min(min.z, cell.z));
                    max = new Vector3Int(System.Math.Max(max.x, cell.x), System.Math.Max(max.y, cell.y), System.Math.Max(max.z, cell.z));
                }
                return new BoundsInt { position = min, size = new Vector3Int(max.x - min.x + 1, max.y - min.y + 1, max.z - min.z + 1) };
            }
        }

        public Vector3Int WorldToCell(Vector3 world) => new Vector3Int(Mathf.FloorToInt(world.x), Mathf.FloorToInt(world.y), 0);
        public Vector3 CellToWorld(Vector3Int cell) => new Vector3(cell.x, cell.y, cell.z);
        public Vector3 GetCellCenterWorld(Vector3Int cell) => CellToWorld(cell) + cellSize / 2;
    }
}
