/*
 * Holds shared game state as one lazily created instance in a static field, so its values outlive
 * scene changes; HB_Drag_Item writes Part_Val and Bunty_Val here.
 */
using UnityEngine;

public class GameManager
{
    public bool check;
    public int Part_Val;
    public int Bunty_Val;
    public bool TopingActive;
    public Vector3 old_pos;
    public bool complete_check1;
    public bool ScoopFilled;
    public int VideoCount ;
    public int unicornStopNum;
    public int customer = 0, food = 0;

    private static GameManager instance;
    private GameManager()
    {


    }

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }


}
