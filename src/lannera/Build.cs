/*
 * Holds a fixed build number in a static integer field that can be written.
 */
namespace lannera
{
 static class Build
 {
  public static int BuildNumber = 1935;

 }
}
