namespace Autodesk.CoordinationModelUI
{
   /// <summary>
   /// Status of one Navisworks coordination model link. Only the type is used so far.
   /// </summary>
   public class NavisworksLinkStatus
   {
   }
}
