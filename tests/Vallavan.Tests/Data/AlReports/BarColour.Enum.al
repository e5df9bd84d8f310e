enum 50200 "Bar Colour"
{
    value(0; Red) { }
}
