/*
 * Plain property bags whose lower-case property names follow the keys of a JSON reply, so a
 * deserializer can fill them. RowList holds a list of words. Each Row carries text and confidence
 * values, a probability, rotation and type numbers, and a pos of type Sections. Its imaxis and
 * text entries each hold a left and a size, both with text, x, y and width. Section and Footer
 * share one shape, as do Header and Meta.
 */
using System.Collections.Generic;

internal sealed class ResponseModels
{
    public sealed class Sections { public Section imaxis { get; set; } public Footer text { get; set; } }
    public sealed class Section { public Header left { get; set; } public Meta size { get; set; } }
    public sealed class RowList { public System.Collections.Generic.List<Row> words { get; set; } }
    public sealed class Footer { public Header left { get; set; } public Meta size { get; set; } }
    public sealed class Row
    {
        public string confidence { get; set; } public string raw_confidence { get; set; } public string raw_text { get; set; } public string text { get; set; }
        public Sections pos { get; set; } public double prob { get; set; } public int rotate_angle { get; set; } public int word_type { get; set; } public int charheight { get; set; }
        public string chartype { get; set; } public string chinesefont { get; set; }
    }
    public sealed class Meta { public string text { get; set; } public int x { get; set; } public int y { get; set; } public int width { get; set; } }
    public sealed class Header { public string text { get; set; } public int x { get; set; } public int y { get; set; } public int width { get; set; } }
}
