/* Stand-in for the native TestBundle library that MainTest imports: prints its argument and returns it. */
#include <stdio.h>

int printTestBundle(int a)
{
    printf("TestBundle: %d\n", a);
    fflush(stdout);
    return a;
}
