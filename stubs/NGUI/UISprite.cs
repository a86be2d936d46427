// Stand-in for NGUI: UISprite, a widget showing one sprite of an atlas by name.
public class UISprite : UIWidget
{
    public string spriteName = "";
}
