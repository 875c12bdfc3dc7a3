// Stand-in for HelloCsharp.Utilities.CNDate, which no package registry serves. dalsaria.Cziwei
// only constructs it, so it holds nothing.
namespace HelloCsharp.Utilities
{
    public class CNDate
    {
    }
}
