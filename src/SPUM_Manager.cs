/*
 * An empty MonoBehaviour with no fields and no behaviour of its own.
 */
using UnityEngine;

public class SPUM_Manager : MonoBehaviour
{

}
