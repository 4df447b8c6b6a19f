/*
 * Stand-in for WININET.dll's InternetGetConnectedState on Linux (Mono maps "WININET" to this
 * library through SalesVision.exe.config). Reports a LAN connection when a network interface
 * other than loopback is up, else none.
 */
#include <ifaddrs.h>
#include <net/if.h>

#define INTERNET_CONNECTION_LAN 0x2
#define INTERNET_CONNECTION_OFFLINE 0x20

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *i;
    int connected = 0;

    if (getifaddrs(&list) == 0)
    {
        for (i = list; i != 0; i = i->ifa_next)
            if (i->ifa_addr != 0 && (i->ifa_flags & IFF_UP) && !(i->ifa_flags & IFF_LOOPBACK))
                connected = 1;
        freeifaddrs(list);
    }
    *flags = connected ? INTERNET_CONNECTION_LAN : INTERNET_CONNECTION_OFFLINE;
    return connected;
}
