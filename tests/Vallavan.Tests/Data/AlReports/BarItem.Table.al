table 50201 "Bar Item"
{
    fields
    {
        field(1; "No."; Code[20]) { }
        field(2; Colour; Enum "Bar Colour") { }
        field(3; Price; Decimal) { }
    }
}
