// Stand-in for the road asset's namespace (EasyRoads3D): MoveAround only names it in a using line.
namespace EasyRoads3D {}
