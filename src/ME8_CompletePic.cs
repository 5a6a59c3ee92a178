/*
 * Declares a mission extension that adds nothing to its base class.
 */
using UnityEngine;

public class ME8_CompletePic : MissionExtendsBase 
{
	
}
