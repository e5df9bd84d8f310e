namespace IxdaRio.Mvvm
{
}
