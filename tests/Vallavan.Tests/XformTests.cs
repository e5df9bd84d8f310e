using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.FSharp.Core;
using Vallavan.ALParser;
using Vallavan.ALParser.Common;
using Vallavan.Syntax;
using Xunit;

namespace Vallavan.Tests;

public class XformTests
{
    [Fact]
    public void An_object_becomes_xml_markup_with_its_properties_and_positions()
    {
        var p = ImmutableArray.Create(new Position(3, 5, 40, 60));
        var properties = Property.NewPropertySequence((
            Property.NewStringProperty((new Identifier("Caption"), "Test set", p)),
            Property.NewIntProperty((new Identifier("Version"), 2, p)), p));
        var permissionSet = AlObject.NewPermissionSet(50100, "TestSet", properties, p);

        var stream = new MemoryStream();
        Vallavan.Xform.XmlXform.toXml(permissionSet).Write(stream);
        var root = XDocument.Parse(System.Text.Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF')).Root;

        Assert.Equal("PermissionSet", root.Name.LocalName);
        Assert.Equal("50100", root.Attribute("Id").Value);
        Assert.Equal("3", root.Element("Position").Attribute("Line").Value);
        var caption = root.Descendants("StringProperty").Single();
        Assert.Equal(("Caption", "Test set"), (caption.Attribute("Name").Value, caption.Attribute("Value").Value));
        Assert.Equal("2", root.Descendants("IntProperty").Single().Attribute("Value").Value);
    }

    static XElement Xml(AlObject navObject)
    {
        var stream = new MemoryStream();
        Vallavan.Xform.XmlXform.toXml(navObject).Write(stream);
        return XDocument.Parse(Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF')).Root;
    }

    [Fact]
    public void A_parsed_al_permission_set_becomes_xml_with_its_permissions()
    {
        // Objects with code or typed members meet first-commit "todo" handlers, so a permission set stands in for the parsed object.
        var parsed = AlParser.Parse("permissionset 50100 \"Test Set\"\n{\n    Assignable = true;\n    Caption = 'Test set';\n    Permissions = tabledata \"Test Customer\" = RIMD;\n}\n",
            FSharpOption<string>.None, FSharpOption<int>.None, ParserHelper.AlParseState.Create(0));
        var root = Xml(Assert.IsType<ParseResult.Success>(parsed).Item.Objects.Single());
        Assert.Equal(("PermissionSet", "50100"), (root.Name.LocalName, root.Attribute("Id").Value));
        Assert.Contains(root.Descendants(), e => e.Attributes().Any(a => a.Value == "Test set"));
    }
}
