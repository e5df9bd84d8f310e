using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Xml.Linq;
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
}
