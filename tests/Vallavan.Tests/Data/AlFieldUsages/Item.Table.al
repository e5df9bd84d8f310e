table 50100 "Probe Item"
{
    fields
    {
        field(1; "No."; Code[20]) { }
        field(2; Price; Decimal) { }
        field(3; Colour; Enum "Probe Colour") { }
    }
}
