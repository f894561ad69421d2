/*
 * Holds the identity of the substitution shared parameter and creates it. Startup and Shutdown
 * register and unregister the value provider and the button provider as a pair under ParamGuid.
 * When substitution is enabled for the active document, CreateSubstituitionParameter defines an
 * external-button parameter with that fixed GUID. Inside one transaction, it binds the parameter
 * as a type parameter to each model category that allows bound parameters.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;

namespace TwinmotionForRevit
{
    /// <summary>
    /// Registers the substitution parameter providers
    /// and creates the substitution shared parameter
    /// </summary>
    class SharedParameterUtils
    {
        /// <summary>
        /// A fixed GUID, so the providers and the created definition refer to the same parameter.
        /// </summary>
        internal static readonly Guid ParamGuid = new("A349D65E-E07E-4959-9CFD-CE3AB4245AA4");
        internal const String ParamDefault = "<None>";
        internal const String ParamName = "Twinmotion Substitution";

        public static void Startup()
        {
            SharedParameterProvider.Register();
            SharedParameterProviderUI.Register();
        }

        public static void Shutdown()
        {
            SharedParameterProvider.Unregister();
            SharedParameterProviderUI.Unregister();
        }

        public static void CreateSubstituitionParameter(UIApplication uiApplication)
        {
            if (!DatasmithExporterInitialization.isSubstitutionEnabled(uiApplication.ActiveUIDocument.Document))
            {
                return;
            }

            Autodesk.Revit.ApplicationServices.Application app = uiApplication.Application;
            Document doc = uiApplication.ActiveUIDocument.Document;

            using (Transaction trans = new Transaction(doc))
            {
                // If the transaction cannot start, the method returns without changes.
                if (trans.Start("Create Substitution Parameter") != Autodesk.Revit.DB.TransactionStatus.Started)
                    return;

                ExternalDefinitionCreationOptions options = new ExternalDefinitionCreationOptions(
                    ParamName, SpecTypeIdInternal.ExternalButton);
                options.GUID = ParamGuid;

                ExternalDefinition definition = ExternalDefinition.Create(
                    options);

                // An existing binding for the definition ends the method. The started transaction
                // is then disposed without a commit, so nothing is bound twice.
                Binding binding = doc.ParameterBindings[definition];
                if (binding != null)
                {
                    // already bound to something. not safe to proceed
                    return;
                }

                CategorySet categorySet = app.Create.NewCategorySet();


                var categories = doc.Settings.Categories;
                var iterator = categories.ForwardIterator();
                while (iterator.MoveNext())
                {
                    Category cat = iterator.Current as Category;

                    // Only model categories that accept bound parameters are added; other category
                    // types are skipped.
                    if (cat.CategoryType == CategoryType.Model && cat.AllowsBoundParameters)
                        categorySet.Insert(cat);
                }

                // create a Binding object, glue to our category set
                binding = app.Create.NewTypeBinding(categorySet);

                // add Definition object with binding object and group to Parameter Bindings 
                doc.ParameterBindings.Insert(definition, binding, GroupTypeId.Visualization);
                
                trans.Commit();
            }
        }
    }
}
