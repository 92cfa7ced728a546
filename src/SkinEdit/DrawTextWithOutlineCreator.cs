namespace SkinEdit
{
    /// <summary>
    /// Factory for outlined text elements. It answers only to "DrawTextWithOutline" and returns a
    /// new DrawTextWithOutline, which draws through DrawText's code.
    /// </summary>
    public class DrawTextWithOutlineCreator : ElementCreator
    {
        public override string Description
        {
            get
            {
                return "Outlined Text";
            }
        }
        public override string Name
        {
            get
            {
                return "DrawTextWithOutline";
            }
        }
        public override bool canCreate(string name)
        {
            return name == "DrawTextWithOutline";
        }
        public override SkinElement create(string rootPath, string name)
        {
            return new DrawTextWithOutline();
        }
    }
}
