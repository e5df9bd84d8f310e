codeunit 50160 "Probe Shelver"
{
    procedure Shelve(var Item: Record "Probe Item"; ShelfCode: Code[10])
    begin
        Item."Shelf Code" := ShelfCode;
    end;

    procedure Paint(): Enum "Probe Colour"
    begin
        exit("Probe Colour"::Green);
    end;
}
