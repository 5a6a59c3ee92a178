/*
 * Pairs a mission name with its sprite, which MissionItem shows in a list entry.
 */
using UnityEngine;

public class MissionInfo
{
    public MissionName m_MissionName;

    public Sprite m_MissionSprite;

    public MissionInfo(MissionName missionname, Sprite sprite)
    {
        m_MissionName = missionname;

        m_MissionSprite = sprite;
    }
}
