/*
 * Holds the image slots for one gender's figure, which StreamerAppearance fills with sprites and
 * colors.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StreamGame.Gui
{
    public class StreamerAppearanceBinding : MonoBehaviour
    {
        public Image Face;
        public Image Hairstyle;
        public Image Brows;
        public Image Body;
        public Image Legs;
        public Image Skin;
    }
}
