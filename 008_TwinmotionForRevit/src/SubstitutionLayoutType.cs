/*
 * Enumerates two layout modes, list and grid, for substitution display.
 */
namespace TwinmotionForRevit;

public enum SubstitutionLayoutType
{
    List,
    Grid
}
