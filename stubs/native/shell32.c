/* Stand-in for shell32.dll's SHGetFileInfo, which the main program (010, SELDAVIKFileInfo) calls for
 * a file's icon. There is no shell here: the call returns 0 (failure) and leaves the SHFILEINFO as
 * the caller filled it, so its icon handle stays zero. */
#include <stdint.h>

intptr_t SHGetFileInfo(const void *path, uint32_t attributes, void *fileInfo, uint32_t fileInfoSize, uint32_t flags)
{
    (void)path; (void)attributes; (void)fileInfo; (void)fileInfoSize; (void)flags;
    return 0;
}
