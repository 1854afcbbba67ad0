/// <summary>
/// Groups three nested classes: HolderOuter holds a NameHolder, and NameHolder holds a ValueHolder.
/// Every field is private, and no shown member sets or reads them.
/// </summary>
internal sealed class HolderGroup
{
    public HolderGroup()
    {
    }

    public sealed class HolderOuter
    {
        private NameHolder holder;

        public HolderOuter()
        {
        }
    }

    public sealed class NameHolder
    {
        private string name;

        private ValueHolder value;

        public NameHolder()
        {
        }
    }

    public sealed class ValueHolder
    {
        private string key;

        private string text;

        public ValueHolder()
        {
        }
    }
}
