/*
 * Maps each of the four table manipulations (Insert, Modify, Delete, Rename) to the table trigger
 * of the same name; it holds no state and calls no other code.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;

namespace Vallavan.Graph
{
  [AutoOpen]
  public static class TableTriggerExtensions
  {
    /// <summary>
    /// Converts a table manipulation to the related table trigger.
    /// </summary>
    public static SemanticAnalysis.TableTrigger ToTableTrigger(TableManipulation manipulation)
    {
      switch (manipulation)
        {
          case TableManipulation.Insert:
            return SemanticAnalysis.TableTrigger.OnInsert;
          case TableManipulation.Modify:
            return SemanticAnalysis.TableTrigger.OnModify;
          case TableManipulation.Delete:
            return SemanticAnalysis.TableTrigger.OnDelete;
          case TableManipulation.Rename:
            return SemanticAnalysis.TableTrigger.OnRename;
          // Any manipulation value other than the four listed throws, naming the value in the
          // message.
          default:
            throw new Exception($"Unexpected discriminator: {manipulation}");
        }
    }
  }
}
