/*
 * Factory for special elements. It answers only to "SpecialElement" and, unlike the other
 * creators, passes the requested name into the constructor as the element's type.
 */
namespace SkinEdit
{
    public class SpecialElementCreator : ElementCreator
    {
        public override string Description
        {
            get
            {
                return "Special Element";
            }
        }
        public override string Name
        {
            get
            {
                return "SpecialElement";
            }
        }
        public override bool canCreate(string name)
        {
            return name == "SpecialElement";
        }
        public override SkinElement create(string rootPath, string name)
        {
            return new SpecialElement(name);
        }
    }
}
