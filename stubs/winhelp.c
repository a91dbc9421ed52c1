/* Stand-in for user32's WinHelp (no help viewer here): prints the help file and context it was asked for. */
#include <stdio.h>

int WinHelp(void *window, const char *helpFile, unsigned int command, unsigned int data) {
	printf("WinHelp: %s command %u context %u\n", helpFile, command, data);
	fflush(stdout);
	return 1;
}
