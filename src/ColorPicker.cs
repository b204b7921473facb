/*
 * Builds a hue strip, a saturation-value square and a single-colour preview as small textures, and
 * keeps the chosen colour in currColor. Start must run its steps in order: CreateHueImage sets
 * currHue before the square is drawn with it, and CreateOutputImage creates the texture that
 * UpdateOutputImage writes into. After that, UpdateSVImage reacts to the hue slider by redrawing
 * the square. SetSaturationValue takes the other two components. Both paths end in
 * UpdateOutputImage.
 */
using UnityEngine;
using UnityEngine.UI;

public class colorPicker : MonoBehaviour
{
    public float currHue;
    public float currSat;
    public float currVal;

    [SerializeField]
    private RawImage hueImage;

    [SerializeField]
    private RawImage satValImage;

    [SerializeField]
    private RawImage outputImage;

    [SerializeField]
    private Slider hueSlider;

    private Texture2D hueTexture, svTexture, outputTexture;

    [SerializeField]
    public Color currColor;

    // Use this for initialization
    void Start()
    {
        CreateHueImage();
        CreateSVImage();
        CreateOutputImage();
        UpdateOutputImage();

    }

    // Create Hue Image in the UI
    void CreateHueImage()
    {
        hueTexture = new Texture2D(1, 16);
        hueTexture.wrapMode = TextureWrapMode.Clamp;
        hueTexture.name = "HueTexture";

        for (int i = 0; i < hueTexture.height; i++)
        {
            // Pixel i gets hue i/16, so pixel 8 is hue 0.5 and the top pixel is 15/16, never a
            // full 1.
            hueTexture.SetPixel(0, i, Color.HSVToRGB((float)i / hueTexture.height, 1, 1));
        }

        hueTexture.Apply();
        currHue = 0;
        hueImage.texture = hueTexture;
    }

    // Create S-V Image in the UI
    void CreateSVImage()
    {
        svTexture = new Texture2D(16, 16);
        svTexture.wrapMode = TextureWrapMode.Clamp;
        svTexture.name = "SatValTexture";

        for (int i = 0; i < svTexture.height; i++)
        {
            for (int j = 0; j < svTexture.width; j++)
            {
                // Saturation rises with x and value with y: pixel (8, 4) is saturation 0.5, value
                // 0.25.
                svTexture.SetPixel(j, i, Color.HSVToRGB(currHue, (float)j / svTexture.width, (float)i / svTexture.height));
            }
        }

        svTexture.Apply();
        // With value 0, the starting colour is black whatever the hue.
        currSat = 0;
        currVal = 0;
        satValImage.texture = svTexture;
    }

    // Creates preview Image in the Ui
    void CreateOutputImage()
    {
        outputTexture = new Texture2D(1, 16);
        outputTexture.wrapMode = TextureWrapMode.Clamp;
        outputTexture.name = "OutputTexture";

        Color currentColor = Color.HSVToRGB(currHue, currSat, currVal);

        for (int i = 0; i < outputTexture.height; i++)
        {
            outputTexture.SetPixel(0, i, currentColor);
        }
        outputTexture.Apply();
        outputImage.texture = outputTexture;
    }

    // Updates the preview image
    void UpdateOutputImage()
    {
        // Recomputed from all three current components, so a change to either hue or
        // saturation-value ends up here.
        currColor = Color.HSVToRGB(currHue, currSat, currVal);

        for (int i = 0; i < outputTexture.height; i++)
        {
            outputTexture.SetPixel(0, i, currColor);
        }
        outputTexture.Apply();
    }

    /// <summary>
    /// Both inputs go into HSVToRGB as they are, so they are expected in the 0 to 1 range.
    /// </summary>
    public void SetSaturationValue(float S, float V)
    {
        currSat = S;
        currVal = V;
        UpdateOutputImage();
    }

    // Interacting with Hue Bar
    // Update the Hue of the S-V Image
    public void UpdateSVImage()
    {
        // The slider value is used directly as the hue, so its range should be 0 to 1 to match the
        // strip.
        currHue = hueSlider.value;

        for (int i = 0; i < svTexture.height; i++)
        {
            for (int j = 0; j < svTexture.width; j++)
            {
                svTexture.SetPixel(j, i, Color.HSVToRGB(currHue, (float)j / svTexture.width, (float)i / svTexture.height));
            }

            svTexture.Apply();
            UpdateOutputImage();
        }
    }
}
