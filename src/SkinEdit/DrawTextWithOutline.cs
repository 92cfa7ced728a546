/*
 * A DrawText variant that differs only in the type tag it saves under.
 */
namespace SkinEdit
{
    public class DrawTextWithOutline : DrawText
    {

        public DrawTextWithOutline()
            : base()
        {
            type = "DrawTextWithOutline";
        }

    }
}
