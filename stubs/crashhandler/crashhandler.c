/*
 * Stand-in for the native crash handler (crashhandler.dll) that EmergencyExceptionHandler.cs
 * loads. The real one writes a minidump when the program crashes; minidumps are a Windows
 * facility and Mono owns the crash signals here, so this library only keeps the dump file name
 * that the program hands it and installs nothing.
 */
#include <string.h>

static char crash_dump_filename[4096];

void SetupGlobalExceptionHandler(const char *filename)
{
    strncpy(crash_dump_filename, filename ? filename : "", sizeof(crash_dump_filename) - 1);
}
