/// <summary>
/// One shop order: cone, color and shape are how many of each picker are open, and whatfood is what is
/// made.
/// </summary>
[System.Serializable]
public class CustomLevels
{
    public enum Food
    {
        cottoncandy,
        bareeto,
        both
    }

    public int cone;
    public int color;
    public int shape;
    public Food whatfood;
}
