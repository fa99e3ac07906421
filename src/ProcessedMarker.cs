/*
 * Empty component whose presence on a dialogue object the translation loop checks.
 */
using UnityEngine;

namespace WWAG_Translation
{
    public class ProcessedMarker : MonoBehaviour
    {
    }
}
