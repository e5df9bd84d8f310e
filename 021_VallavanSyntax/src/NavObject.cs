// NavObject is the older name of the object union AlObject: the folder (004) hands the objects it
// reads as NavObject to callbacks that take AlObject. One union, two names.
global using NavObject = Vallavan.Syntax.AlObject;
