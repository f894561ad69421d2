/*
 * Defines two enumerations: one with two detail layout choices (list or table) and one with six
 * kinds of browser data values.
 */
using Autodesk.Revit.DB;
using Autodesk.UI.Windows.WebOnDesktop.Controls;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UserInterfaceUtility.EventType;
using UserInterfaceUtility.Framework;
using System.Windows;
using Autodesk.Revit.Exceptions;
using UserInterfaceUtility.UtilityMethod;
using AddInJournalClient;

namespace ExternalDataMgrUI
{
  /// <summary>
  /// Enum DetailContolType
  /// </summary>
  public enum DetailContolType
  {
    List,
    Table
  }

  /// <summary>
  /// Enum BrowserDataType
  /// </summary>
  public enum BrowserDataType
  {
    /// <summary>
    /// Members get implicit values 0 to 5 in declaration order, so reordering or inserting members
    /// changes any numeric value already stored.
    /// </summary>
    String,
    Number,
    Choice,
    Boolean,
    Icon,
    Thumbnail
  }
}
