/*
 * Declares RangeParser, a public class with no members, marked with the Wrapper attribute.
 */
using Autodesk.AutoCAD.Runtime;

[Wrapper("")]
public class RangeParser {
}
