/*
 * Rotation adds an angle field to Vector and has only a private constructor.
 */
namespace Gardanor.X3d
{
    internal class Rotation: Vector
    {
        double angle;
        private Rotation()
        {
          
        }



    }



}
