query 50203 "Bar Items"
{
    elements
    {
        dataitem(Item; "Bar Item")
        {
            column(No; "No.") { }
        }
    }
}
