/// <summary>
/// Two-valued enum, item call or method call; ItemCall is zero.
/// </summary>
public enum ObjectCall
{
    ItemCall,
    MethodCall
}
