tableextension 50150 "Probe Item Ext" extends "Probe Item"
{
    fields
    {
        field(50100; "Shelf Code"; Code[10]) { }
    }

    procedure HasShelf(): Boolean
    begin
        exit("Shelf Code" <> '');
    end;

    procedure IsFree(): Boolean
    begin
        exit(Price = 0);
    end;

    procedure IsRed(Item: Record "Probe Item"): Boolean
    begin
        exit(Item.Colour = Item.Colour::Red);
    end;
}
