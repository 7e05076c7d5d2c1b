// A plain stand-in for the product's licence check, which cannot be had. It always refuses: it
// never puts the approval ("o") on the clipboard, and it holds no key.
public class Executer
{
    public void Execute(string request, string code)
    {
    }
}
