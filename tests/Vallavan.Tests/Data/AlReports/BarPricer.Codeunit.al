codeunit 50202 "Bar Pricer" implements "IBar Pricer"
{
    procedure Price(Item: Record "Bar Item"): Decimal
    begin
        exit(Item.Price);
    end;
}
