/*
 * Four image scaling modes, of which ConvertCssToStretch only ever yields None or UniformToFill.
 */
namespace Silverlight
{
    public enum Stretch
    {
        None,
        Fill,
        Uniform,
        UniformToFill,
    }
}
