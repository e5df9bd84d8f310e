enumextension 50152 "Probe Colour Ext" extends "Probe Colour"
{
    value(50100; Green) { }
}
