using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 6,厕所 彩蛋电脑
/// </summary>
public class ME6_Computer : MissionExtendsBase {


}
