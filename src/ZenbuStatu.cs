/*
 * Enums shared by missions: mission 1 tube colors, mission 4 item kinds, and mission 10 frame
 * playback and end modes.
 */
using UnityEngine;

/// <summary>
/// 任務共享狀態參數區域
/// </summary>

#region Mission1 試管
public enum BeakerColor { Testtube = 0, Red = 1, Blue = 2, Green = 8, Purple = 3, Yellow = 9, Navy = 10, }
#endregion

#region Mission4 Item
public enum ItemType { None = 0, Normal = 1, Tip = 2, Combi = 3, Split = 4, MissionExtension = 5 }
#endregion

#region Mission10 關卡
public enum  PlayFrameType { None = 0, Repeat = 1, PingPong = 2 }
public enum  PlayFrameEndType { None = 0 , Disable = 1, Destroy = 2 }
#endregion
