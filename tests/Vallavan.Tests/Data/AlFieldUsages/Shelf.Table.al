table 50102 "Probe Shelf"
{
    fields
    {
        field(1; "Item No."; Code[20]) { }
        field(2; Price; Decimal)
        {
            FieldClass = FlowField;
            CalcFormula = sum("Probe Item".Price where("No." = field("Item No.")));
        }
    }
}
