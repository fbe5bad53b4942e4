/*
 * Stores a land position defaulting to -1, the value the other land controls treat as unassigned.
 */
using UnityEngine;

public class LandSpeedControl : MonoBehaviour
{

    public int position = -1;
}
