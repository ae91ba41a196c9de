/*
 * Names six styled element kinds: node, header, footer, and a detail's label, value and line.
 */
namespace Shared.ViewModel
{
    public enum CharacteristicsType
    {
        Node,
        Header,
        Footer,
        Label,
        Value,
        Line,
    }
}
