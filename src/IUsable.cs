public interface IUsable
{
    void Use();
}
