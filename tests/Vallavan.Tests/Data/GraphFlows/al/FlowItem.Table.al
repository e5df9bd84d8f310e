table 50100 "Flow Item"
{
    fields
    {
        field(1; "No."; Code[20]) { }
        field(2; Price; Decimal) { }
    }

    procedure PriceWithTax(Rate: Decimal): Decimal
    begin
        exit(Price * (1 + Rate / 100));
    end;
}
