table 50300 "Deck Item"
{
    fields
    {
        field(1; "No."; Code[20]) { }
    }
}
