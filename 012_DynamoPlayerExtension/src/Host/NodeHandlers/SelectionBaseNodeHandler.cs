/*
 * Gives typed access to selection nodes whose class derives from the generic SelectionBase<,>
 * without naming its type arguments. Cast walks the node's base types and wraps only those that
 * match, since the constructor is private. Text, Selection and Select then reach the node's public
 * Text and Selection properties and its Select(object) method by reflection on the runtime type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DynamoPlayerExtension.Host.NodeHandlers
{
  using Dynamo.Graph.Nodes;
  using System.Reflection;

  public class SelectionBaseNodeHandler
  {
    readonly NodeModel node;

    SelectionBaseNodeHandler(NodeModel node)
    {
      this.node = node;
    }

    public static SelectionBaseNodeHandler Cast(NodeModel node)
    {
      if (IsSubclassOf(node.GetType(), typeof(CoreNodeModels.SelectionBase<,>)))
        return new SelectionBaseNodeHandler(node);
      else
        return null;
    }

    public string Text
    {
      get
      {
        const string prop = "Text";
        return node.GetType().GetProperty(prop).GetValue(node) as string;
      }
    }

    public IEnumerable<object> Selection
    {
      get
      {
        const string prop = "Selection";
        return (node.GetType().GetProperty(prop).GetValue(node) as IEnumerable).Cast<object>();
      }
    }

    public void Select(object parameters)
    {
      node.GetType().GetMethod("Select", new Type[] { typeof(object) }).Invoke(node, new object[] { parameters });
    }

    /// <summary>
    /// Walks up from toCheck to just below object, replacing each generic type with its open
    /// definition. A class deriving from SelectionBase&lt;A,B&gt; therefore matches
    /// SelectionBase&lt;,&gt;.
    /// </summary>
    static bool IsSubclassOf(Type toCheck, Type generic)
    {
      for (; toCheck != null && toCheck != typeof(object); toCheck = toCheck.BaseType)
      {
        var cur = toCheck.IsGenericType ? toCheck.GetGenericTypeDefinition() : toCheck;
        if (generic == cur)
        {
          return true;
        }
      }
      return false;
    }
  }
}
