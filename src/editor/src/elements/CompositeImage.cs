namespace SkinEdit
{
}
