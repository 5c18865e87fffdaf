/*
 * A tree slot holding the line images that its technology item lights up at max level.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StreamGame.Gui.Technologies
{
    public class TechnologySlot : MonoBehaviour
    {
        public Image[] Lines;
    }
}
