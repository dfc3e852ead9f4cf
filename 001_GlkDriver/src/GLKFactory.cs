/*
 * Creates an I2CGlk when i2c is true, otherwise a plain Glk.
 */
namespace GlkDriver
{
    public static class GLKFactory
    {
        public static Glk BuildGLK(bool i2c)
        {
          if(i2c)
          {
            return new I2CGlk();
          } else
          {
            return new Glk();
          }
        }
    }
}
