using UnityEngine;

/// <summary>
/// Keeps a width×height colour array and rebuilds a whole texture and sprite from it on every
/// change.
/// </summary>
public class PixelGrid : MonoBehaviour
{
    public int width = 10; // or whatever your map tile width is
    public int height = 10; // or whatever your map tile height is
    public Color defaultColor = Color.white;

    private Color[,] pixels;
    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// Out-of-range coordinates are silently ignored. Each call redraws the full texture, so
    /// painting n cells costs n full rebuilds.
    /// </summary>
    public void PaintPixel(int x, int y, Color color)
    {
        if (x >= 0 && x < width && y >= 0 && y < height)
        {
            pixels[x, y] = color;
            Redraw();
        }
    }

    /// <summary>
    /// Must not run before Start has allocated pixels and added the SpriteRenderer.
    /// </summary>
    public void Redraw()
    {
        // Allocates a new texture on every call; the previous one is destroyed below.
        Texture2D texture = new Texture2D(width, height);
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                texture.SetPixel(x, y, pixels[x, y]);
            }
        }
        texture.Apply();

        // Unity does not free textures and sprites that are no longer used, so the old ones go.
        if (spriteRenderer.sprite != null)
        {
            Destroy(spriteRenderer.sprite.texture);
            Destroy(spriteRenderer.sprite);
        }
        // Rect covers the whole texture and the pivot is centred, e.g. a 10×10 grid centres on the
        // transform.
        spriteRenderer.sprite = Sprite.Create(texture, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        transform.localScale = new Vector3(1, 1, 1); // Make sure scale is 1
    }

    public void SetPixelColor(int x, int y, Color color)
    {
        if (x >= 0 && x < width && y >= 0 && y < height)
        {
            pixels[x, y] = color;
            Redraw();
        }
    }

    public void PaintCell(int x, int y, Color color)
    {
        if (x >= 0 && x < width && y >= 0 && y < height)
        {
            pixels[x, y] = color;
            Redraw();
        }
    }

    public void FillCell(int x, int y, Color color)
    {
        if (x >= 0 && x < width && y >= 0 && y < height)
        {
            pixels[x, y] = color;
            Redraw();
        }
    }

    public void ApplySpriteFallback()
    {
        Texture2D texture = new Texture2D(width, height);
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                texture.SetPixel(x, y, pixels[x, y]);
            }
        }
        texture.Apply();

        // Unity does not free textures and sprites that are no longer used, so the old ones go.
        if (spriteRenderer.sprite != null)
        {
            Destroy(spriteRenderer.sprite.texture);
            Destroy(spriteRenderer.sprite);
        }
        spriteRenderer.sprite = Sprite.Create(texture, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Width and height are read only here; changing them after Start leaves the array at its old
    /// size, and later paints can index out of range.
    /// </summary>
    void Start()
    {
        pixels = new Color[width, height];
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                pixels[x, y] = defaultColor;
            }
        }
        // Adds a renderer unconditionally, so the object must not already carry a SpriteRenderer.
        spriteRenderer = gameObject.AddComponent<SpriteRenderer>();
        Redraw();
    }

    public void ColorCell(int x, int y, Color color)
    {
        if (x >= 0 && x < width && y >= 0 && y < height)
        {
            pixels[x, y] = color;
            Redraw();
        }
    }
}
