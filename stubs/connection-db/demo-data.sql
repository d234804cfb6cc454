-- Demo directory for the Connection database stand-in: one partition, three users, a VPIM contact
-- (VPIM contacts' aliases start with "VPIM_"), alternate names, extensions with an alternate, proxy
-- addresses and three lists, one nested in another. The names match the demo domain controller's
-- users (jsmith, mjones, bbrown, akhan).

INSERT INTO tbl_partition (objectid, name, description) VALUES
    ('8d0c6b1e-0000-4000-8000-000000000001', 'Demo Partition', 'Partition of the demo directory');

INSERT INTO tbl_location (objectid, displayname, hostaddress) VALUES
    ('8d0c6b1e-0000-4000-8000-000000000002', 'Demo Location', '127.0.0.1');

INSERT INTO tbl_globaluser (objectid, alias, firstname, lastname, displayname, city, department, smtpaddress, partitionobjectid) VALUES
    ('8d0c6b1e-0000-4000-8000-000000000101', 'jsmith', 'John', 'Smith', 'John Smith', 'Dallas', 'Sales', 'jsmith@example.local', '8d0c6b1e-0000-4000-8000-000000000001'),
    ('8d0c6b1e-0000-4000-8000-000000000102', 'mjones', 'Mary', 'Jones', 'Mary Jones', 'Austin', 'Sales', 'mjones@example.local', '8d0c6b1e-0000-4000-8000-000000000001'),
    ('8d0c6b1e-0000-4000-8000-000000000103', 'bbrown', 'Bob', 'Brown', 'Bob Brown', 'Dallas', 'Support', 'bbrown@example.local', '8d0c6b1e-0000-4000-8000-000000000001');

INSERT INTO tbl_contact (objectid, alias, firstname, lastname, displayname, city, department, smtpaddress, partitionobjectid) VALUES
    ('8d0c6b1e-0000-4000-8000-000000000201', 'VPIM_akhan', 'Amir', 'Khan', 'Amir Khan', 'London', 'Partners', 'akhan@vpim.example.local', '8d0c6b1e-0000-4000-8000-000000000001');

INSERT INTO tbl_distributionlist (objectid, alias, displayname, allowcontacts, allowforeignmessage, ispublic, partitionobjectid) VALUES
    ('8d0c6b1e-0000-4000-8000-000000000301', 'allsales', 'All Sales', 1, 0, 1, '8d0c6b1e-0000-4000-8000-000000000001'),
    ('8d0c6b1e-0000-4000-8000-000000000302', 'noContacts', 'No Contacts', 0, 0, 1, '8d0c6b1e-0000-4000-8000-000000000001'),
    ('8d0c6b1e-0000-4000-8000-000000000303', 'everyone', 'Everyone', 1, 0, 1, '8d0c6b1e-0000-4000-8000-000000000001');

INSERT INTO tbl_dtmfaccessid (dtmfaccessid, isprimary, partitionobjectid, parent_globaluserobjectid, parent_contactobjectid, parent_distributionlistobjectid) VALUES
    ('1001', 1, '8d0c6b1e-0000-4000-8000-000000000001', '8d0c6b1e-0000-4000-8000-000000000101', NULL, NULL),
    ('5551001', 0, '8d0c6b1e-0000-4000-8000-000000000001', '8d0c6b1e-0000-4000-8000-000000000101', NULL, NULL),
    ('1002', 1, '8d0c6b1e-0000-4000-8000-000000000001', '8d0c6b1e-0000-4000-8000-000000000102', NULL, NULL),
    ('1003', 1, '8d0c6b1e-0000-4000-8000-000000000001', '8d0c6b1e-0000-4000-8000-000000000103', NULL, NULL),
    ('2001', 1, '8d0c6b1e-0000-4000-8000-000000000001', NULL, '8d0c6b1e-0000-4000-8000-000000000201', NULL),
    ('3001', 1, '8d0c6b1e-0000-4000-8000-000000000001', NULL, NULL, '8d0c6b1e-0000-4000-8000-000000000301'),
    ('3003', 1, '8d0c6b1e-0000-4000-8000-000000000001', NULL, NULL, '8d0c6b1e-0000-4000-8000-000000000303');

INSERT INTO tbl_alternatename (firstname, lastname, globaluserobjectid, contactobjectid) VALUES
    ('Johnny', 'Smith', '8d0c6b1e-0000-4000-8000-000000000101', NULL),
    ('Molly', 'Jones', '8d0c6b1e-0000-4000-8000-000000000102', NULL),
    ('Robert', 'Brown', '8d0c6b1e-0000-4000-8000-000000000103', NULL),
    ('Ameer', 'Khan', NULL, '8d0c6b1e-0000-4000-8000-000000000201');

INSERT INTO tbl_smtpproxyaddress (smtpaddress, object_globaluserobjectid, object_contactobjectid) VALUES
    ('john.smith@example.local', '8d0c6b1e-0000-4000-8000-000000000101', NULL),
    ('mary.jones@example.local', '8d0c6b1e-0000-4000-8000-000000000102', NULL),
    ('robert.brown@example.local', '8d0c6b1e-0000-4000-8000-000000000103', NULL),
    ('akhan@example.local', NULL, '8d0c6b1e-0000-4000-8000-000000000201');

-- allsales: jsmith, mjones; everyone: the list allsales, bbrown and the VPIM contact.
INSERT INTO tbl_distributionlistmember (distributionlistobjectid, memberglobaluserobjectid, membercontactobjectid, memberdistributionlistobjectid) VALUES
    ('8d0c6b1e-0000-4000-8000-000000000301', '8d0c6b1e-0000-4000-8000-000000000101', NULL, NULL),
    ('8d0c6b1e-0000-4000-8000-000000000301', '8d0c6b1e-0000-4000-8000-000000000102', NULL, NULL),
    ('8d0c6b1e-0000-4000-8000-000000000303', NULL, NULL, '8d0c6b1e-0000-4000-8000-000000000301'),
    ('8d0c6b1e-0000-4000-8000-000000000303', '8d0c6b1e-0000-4000-8000-000000000103', NULL, NULL),
    ('8d0c6b1e-0000-4000-8000-000000000303', NULL, '8d0c6b1e-0000-4000-8000-000000000201', NULL);
