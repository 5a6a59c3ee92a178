/*
 * Adds no behaviour to MissionExtendsBase. Mission9 opens it as the circle panel type.
 */
using UnityEngine;
using UnityEngine.UI;

public class ME9_Circle : MissionExtendsBase
{
    
}
