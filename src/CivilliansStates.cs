/*
 * Empty state machine behaviour for animator states; it adds no callbacks.
 */
using UnityEngine;


public class CivilliansStates : StateMachineBehaviour
{
}
