/*
 * Holds two mail lists, both created empty so Count is readable at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailClientData
{
    public List<Mail> m_allMail;
    public List<Mail> m_rankMail;

    public MailClientData()
    {
        m_allMail = new List<Mail>();
        m_rankMail = new List<Mail>();
    }
}
