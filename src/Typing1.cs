/// <summary>
/// The same typing effect, under the name level selection uses.
/// </summary>
public class Typing1 : Typing
{
}
