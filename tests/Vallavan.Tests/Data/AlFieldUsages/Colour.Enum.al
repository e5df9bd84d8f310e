enum 50103 "Probe Colour"
{
    value(0; Red) { }
    value(1; Blue) { }
}
