/* Stand-in for the TraceTool viewer program (TraceTool.exe, which the updater starts when logging is on and looks for
   by its process name): a native program, so that it runs under the name TraceTool. It shows nothing and runs until
   TTrace.CloseViewer asks it to end (a "TraceTool.close" file beside it) or the program that started it has ended. */
#include <limits.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

int main(void)
{
	char path[PATH_MAX];
	ssize_t length = readlink("/proc/self/exe", path, sizeof path - 32);
	if (length <= 0)
		return 1;
	path[length] = '\0';
	strcpy(strrchr(path, '/') + 1, "TraceTool.close");
	remove(path);
	pid_t parent = getppid();
	for (;;)
	{
		usleep(200000);
		if (access(path, F_OK) == 0)
		{
			remove(path);
			return 0;
		}
		/* A child whose parent ended gets another parent. */
		if (getppid() != parent)
			return 0;
	}
}
