/// <summary>
/// The same pulse as bubbleEffect, under the name level selection's Next button uses.
/// </summary>
public class BubbleFast : bubbleEffect
{
}
