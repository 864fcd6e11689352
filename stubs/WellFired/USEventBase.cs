// Stand-in for WellFired uSequencer: the base class of a sequence's timeline events.
using UnityEngine;

namespace WellFired
{
    public class USEventBase : MonoBehaviour
    {
    }
}
