interface "IBar Pricer"
{
    procedure Price(Item: Record "Bar Item"): Decimal;
}
