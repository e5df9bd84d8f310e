codeunit 50101 "Flow Posting"
{
    procedure Post()
    var
        Item: Record "Flow Item";
        Mgt: Codeunit "Flow Mgt.";
    begin
        Item.PriceWithTax(25);
        Mgt.Release();
        Item.Insert(true);
    end;
}
