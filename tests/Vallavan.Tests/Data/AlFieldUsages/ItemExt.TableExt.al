tableextension 50150 "Probe Item Ext" extends "Probe Item"
{
    procedure IsFree(): Boolean
    begin
        exit(Price = 0);
    end;

    procedure IsRed(Item: Record "Probe Item"): Boolean
    begin
        exit(Item.Colour = Item.Colour::Red);
    end;
}
