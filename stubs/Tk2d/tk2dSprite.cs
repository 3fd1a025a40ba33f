// Stand-in for 2D Toolkit's sprite component.
public class tk2dSprite : tk2dBaseSprite
{
}
