/*
 * Holds the labels and completion flags for up to four objectives of one level. setMission loads
 * the labels and clears the flags, the setters mark objectives as cleared, and all_Mission_Clear
 * checks the first N flags.
 */
using UnityEngine;

public class Missions
{
    private bool mission_1;
    private bool mission_2;
    private bool mission_3;
    private bool mission_4;

    private string mission_1_Str;
    private string mission_2_Str;
    private string mission_3_Str;
    private string mission_4_Str;

    /// <summary>
    /// Starts with empty labels and no objective cleared.
    /// </summary>
    public Missions()
    {
        mission_1_Str = string.Empty;
        mission_2_Str = string.Empty;
        mission_3_Str = string.Empty;
        mission_4_Str = string.Empty;
        mission_1 = false;
        mission_2 = false;
        mission_3 = false;
        mission_4 = false;
    }

    /// <summary>
    /// Also clears every flag, so loading labels again starts the objectives over. Any label left
    /// out becomes an empty string.
    /// </summary>
    public void setMission(string m1 = "", string m2 = "", string m3 = "", string m4 = "")
    {
        mission_1 = false;
        mission_2 = false;
        mission_3 = false;
        mission_4 = false;
        mission_1_Str = m1;
        mission_2_Str = m2;
        mission_3_Str = m3;
        mission_4_Str = m4;
    }

    /// <summary>
    /// Returns a separate instance with the same flags and labels, so changes to the result leave
    /// this one untouched.
    /// </summary>
    public Missions getMission()
    {
        Missions mission = new Missions();
        mission.mission_1 = mission_1;
        mission.mission_2 = mission_2;
        mission.mission_3 = mission_3;
        mission.mission_4 = mission_4;
        mission.mission_1_Str = mission_1_Str;
        mission.mission_2_Str = mission_2_Str;
        mission.mission_3_Str = mission_3_Str;
        mission.mission_4_Str = mission_4_Str;
        return mission;
    }

    public void setMission_1_Clear()
    {
        mission_1 = true;
    }

    public void setMission_2_Clear()
    {
        mission_2 = true;
    }

    public void setMission_3_Clear()
    {
        mission_3 = true;
    }

    public void setMission_4_Clear()
    {
        mission_4 = true;
    }

    /// <summary>
    /// Only the first objective can be set back to uncleared. The others stay cleared until
    /// resetMissions or setMission runs.
    /// </summary>
    public void setMission_1_Unclear()
    {
        mission_1 = false;
    }

    public bool getMission_1_Status()
    {
        return mission_1;
    }

    public bool getMission_2_Status()
    {
        return mission_2;
    }

    public bool getMission_3_Status()
    {
        return mission_3;
    }

    public bool getMission_4_Status()
    {
        return mission_4;
    }

    /// <summary>
    /// Checks the first noOfObjective flags and ignores the rest. For 3 with flags true, true,
    /// false it returns false, and any count outside 1 to 4 returns false.
    /// </summary>
    public bool all_Mission_Clear(int noOfObjective)
    {
        bool status = false;
        switch (noOfObjective)
        {
            case 1:
                if (getMission_1_Status())
                    status = true;
                else
                    status=false;
                break;
            case 2:
                if ((getMission_1_Status() && getMission_2_Status()))
                    status = true;
                else
                    status=false;
                break;
            case 3:
                if ((getMission_1_Status() && getMission_2_Status()) && getMission_3_Status())
                    status = true;
                else
                    status = false;
                break;
            case 4:
                if (((getMission_1_Status() && getMission_2_Status()) && getMission_3_Status()) && getMission_4_Status())
                    status = true;
                else
                    status = false;
                break;
            default:
                status = false;
                break;
        }
        return status;
    }

    public string getMission_1_Str()
    {
        return mission_1_Str;
    }

    public string getMission_2_Str()
    {
        return mission_2_Str;
    }

    public string getMission_3_Str()
    {
        return mission_3_Str;
    }

    public string getMission_4_Str()
    {
        return mission_4_Str;
    }

    /// <summary>
    /// Clears the flags but keeps the labels, unlike setMission.
    /// </summary>
    public void resetMissions()
    {
        mission_1 = false;
        mission_2 = false;
        mission_3 = false;
        mission_4 = false;
    }
}
