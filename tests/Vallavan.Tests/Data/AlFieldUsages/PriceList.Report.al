report 50131 "Probe Price List"
{
    dataset
    {
        dataitem(Shelf; "Probe Shelf")
        {
            dataitem(Item; "Probe Item")
            {
                DataItemLink = "No." = field("Item No.");
                column(Price; Price) { }
            }
        }
    }
}
