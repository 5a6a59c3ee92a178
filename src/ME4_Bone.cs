/*
 * Mission extension view that adds no behaviour beyond its base class.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME4_Bone : MissionExtendsBase
{
}
