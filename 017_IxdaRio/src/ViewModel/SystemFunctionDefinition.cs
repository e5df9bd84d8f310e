// The view models name a built-in (system) function definition SystemFunctionDefinition; the
// library's type is Vallavan.Syntax.BuiltInFunctionDefinition, the one that
// SemanticAnalysis.DeclarationReference.SystemFunctionDeclarationReference carries.
global using SystemFunctionDefinition = Vallavan.Syntax.BuiltInFunctionDefinition;
